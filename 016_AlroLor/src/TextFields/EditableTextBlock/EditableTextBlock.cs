/*
 * Shows text in a read-only block and swaps to a text box for editing when ChangeToEditMode
 * becomes true, which a double-click on the block sets. The property-changed callback swaps the
 * two template parts, records the starting text and listens for mouse presses anywhere in the main
 * window. Enter, loss of focus and a press outside the control each clear the flag and hide the
 * box, then pass the old and new text to the bound command. Escape restores the starting text and
 * passes nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using AlroLor.TextFields.TextBox;

namespace AlroLor.TextFields.EditableTextBlock
{
	public class EditableTextBlock : Control
	{
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(EditableTextBlock),
				new PropertyMetadata(null));

		public static readonly DependencyProperty ChangeToEditModeProperty =
			DependencyProperty.Register("ChangeToEditMode", typeof(bool), typeof(EditableTextBlock),
				new PropertyMetadata(false, ChangeToEditModeChanged));

		public static readonly DependencyProperty OnEditCompleteProperty =
			DependencyProperty.Register("OnEditComplete", typeof(ICommand), typeof(EditableTextBlock),
				new PropertyMetadata(null));

		private TextBox.TextBox _textBox;
		private TextBlock _textBlock;

		/// <summary>
		/// Text at the moment edit mode was entered; Escape restores it, and the command compares
		/// against it.
		/// </summary>
		private string _oldValue;

		/// <summary>
		/// Keeps the main-window handler subscribed at most once and lets it be removed only when
		/// it was added.
		/// </summary>
		private bool _isOutsideClickHandlerAttached;

		private const string PART_TextBox = "PART_TextBox";
		private const string PART_TextBlock = "PART_TextBlock";

		#region Dependency Properties

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public bool ChangeToEditMode
		{
			get { return (bool)GetValue(ChangeToEditModeProperty); }
			set { SetValue(ChangeToEditModeProperty, value); }
		}

		public ICommand OnEditComplete
		{
			get { return (ICommand)GetValue(OnEditCompleteProperty); }
			set { SetValue(OnEditCompleteProperty, value); }
		}

		#endregion

		#region TextBox Events

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			_textBox = GetTemplateChild(PART_TextBox) as TextBox.TextBox;
			if (_textBox != null)
			{
				_textBox.PreviewLostKeyboardFocus += TextBox_PreviewLostKeyboardFocus;
				_textBox.PreviewKeyDown += TextBox_PreviewKeyDown;
			}

			_textBlock = GetTemplateChild(PART_TextBlock) as TextBlock;
			if (_textBlock != null)
			{
				_textBlock.MouseLeftButtonDown += TextBlock_OnMouseLeftButtonDown;
			}
		}

		private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				// Clearing the flag before hiding matters, because collapsing the box fires the
				// lost-focus handler, which then sees false and does not run the command a second
				// time.
				ChangeToEditMode = false;

				HideTextBox();

				OnEditCompleteExecute();
			}
			else if (e.Key == Key.Escape)
			{
				Text = _oldValue;
				// Clearing the flag before hiding also keeps the lost-focus handler from treating
				// the restored text as a commit.
				ChangeToEditMode = false;
				HideTextBox();
				e.Handled = true;
			}
		}

		private void TextBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			if (ChangeToEditMode)
			{
				ChangeToEditMode = false;

				HideTextBox();

				OnEditCompleteExecute();
			}
		}

		private void TextBlock_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);

			// Single clicks are ignored, so only the second click of a double-click enters edit
			// mode.
			if (e.ClickCount < 2)
			{
				return;
			}

			ChangeToEditMode = true;
			e.Handled = true;
		}

		private void OnWindowPreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Walks up the visual tree (or the logical tree for content elements) from the element
			// under the mouse; if this control is an ancestor, the press is inside it and the edit
			// continues.
			var dependencyObject = Mouse.DirectlyOver as DependencyObject;
			while (dependencyObject != null)
			{
				if (dependencyObject == this)
				{
					return;
				}
				dependencyObject = dependencyObject is Visual || dependencyObject is System.Windows.Media.Media3D.Visual3D
					? VisualTreeHelper.GetParent(dependencyObject)
					: LogicalTreeHelper.GetParent(dependencyObject);
			}
			ChangeToEditMode = false;
			HideTextBox();
			OnEditCompleteExecute();
		}

		#endregion

		public virtual object PrepareEditCompleteCommandParameter(string oldValue, string newValue)
		{
			// Unchanged text gives null, so the command is skipped; for example "a" edited to "b"
			// yields OldValue "a" and NewValue "b".
			return oldValue != newValue
				? new EditableTextBlockValues { OldValue = oldValue, NewValue = newValue }
				: null;
		}

		private void OnEditCompleteExecute()
		{
			var parameter = PrepareEditCompleteCommandParameter(_oldValue, Text);
			if (OnEditComplete != null && parameter != null)
			{
				OnEditComplete.Execute(parameter);
			}
		}

		private void HideTextBox()
		{
			_textBox.Visibility = Visibility.Collapsed;
			_textBlock.Visibility = Visibility.Visible;
		}

		private static void ChangeToEditModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (EditableTextBlock)d;
			if ((bool)e.NewValue)
			{
				control._textBlock.Visibility = Visibility.Collapsed;
				control._textBox.Visibility = Visibility.Visible;

				control._textBox.Focus();
				control._textBox.SelectAll();

				// Captured after focusing, so _oldValue holds the text shown when editing began.
				control._oldValue = control.Text;

				if (!control._isOutsideClickHandlerAttached)
				{
					Application.Current.MainWindow.PreviewMouseDown += control.OnWindowPreviewMouseDown;

					control._isOutsideClickHandlerAttached = true;
				}
			}
			else if (control._isOutsideClickHandlerAttached)
			{
				// Any false value detaches the window handler, so outside clicks are only watched
				// during an edit.
				Application.Current.MainWindow.PreviewMouseDown -= control.OnWindowPreviewMouseDown;

				control._isOutsideClickHandlerAttached = false;
			}
		}
	}
}
